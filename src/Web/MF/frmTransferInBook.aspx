<%@ Page Language="C#" %>
<!DOCTYPE html>
<html><head><title>Transfer In Book</title></head><body><h3>Transfer In Book</h3></body></html>
